// Modal form of ProductController.DeleteLimitation.
$(function () {
    LAM.modalForm('#product-limitation-delete-modal', {
        load: '/AdminPanel/Product/DeleteLimitation',
        submit: '/AdminPanel/Product/DeleteLimitation',
        table: PRODUCT_TABLE
    });
});

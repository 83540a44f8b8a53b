// Modal form of ProductController.UpdateLimitation.
$(function () {
    LAM.modalForm('#product-limitation-update-modal', {
        load: '/AdminPanel/Product/UpdateLimitation',
        submit: '/AdminPanel/Product/UpdateLimitation',
        table: PRODUCT_TABLE
    });
});

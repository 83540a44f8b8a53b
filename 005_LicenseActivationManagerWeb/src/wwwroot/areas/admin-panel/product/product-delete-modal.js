// Modal form of ProductController.Delete.
$(function () {
    LAM.modalForm('#product-delete-modal', {
        load: '/AdminPanel/Product/Delete',
        submit: '/AdminPanel/Product/Delete',
        table: PRODUCT_TABLE
    });
});
